-- advAboUsu: the students (clientes.icodcli) enrolled in each course (case), with their enrolment dates and course state; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expalumnos] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodcli] int NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [estado4] nvarchar(255) NULL,
    [estado5] nvarchar(255) NULL,
    [estado6] nvarchar(255) NULL,
    [dfechaalta] datetime NULL,
    [dfmatricula] datetime NULL,
    [dfechabaja] datetime NULL,
    [estadocurso] nvarchar(255) NULL,
    [idModalidadCobro] int NULL,
    [bonificado] nvarchar(255) NULL,
    [dfechainiconexion] datetime NULL,
    [dfechafinconexion] datetime NULL,
    CONSTRAINT [PK_expalumnos] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
